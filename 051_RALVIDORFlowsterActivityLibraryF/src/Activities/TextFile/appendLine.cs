/*
 * Workflow activity that adds one line of text to the end of a file, creating the file when it is
 * absent. Execute does anything only when the inherited Enabled setting equals the string form of
 * YesNo.Yes. It reads FilePath and Line from the context, appends the line and reports success
 * through the Output flag. Failures are caught, turned into a message recorded with TrackData, and
 * rethrown only when StopOnError is Yes, so by default a failed append leaves Output false and the
 * workflow continues.
 */
#region Using declarations
using System;
using System.Activities;
using System.ComponentModel;
using System.IO;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.FileOperations.Designers;
using System.Activities.Presentation.Model;
#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.FileOperations.Activities.TextFile
{
    #region Class Definition

    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Append Line")]
    [CustomDescription("Appends a line to a text file")]
    [ActivityTreePath("Flowster Solutions/File Operations/Text File")]
    [Designer(typeof(appendLineDesigner))]
    [ShowInToolbox(true)]
    public sealed class appendLine : RALVIDORActivityBase
    {
        #region Class Methods

        // A constructor for our class
        public appendLine()
        {
            // To keep things short.
            // Other common properties are set inside the base class
        }

        #endregion

        #region Input Properties

        /// <summary>
        /// RequiredArgument makes workflow validation reject the activity when this is left
        /// unbound. The value is used as given, so a relative path resolves against the process's
        /// current directory.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("File")]
        [Description("Specify the full path (including the filename) of the file. If does not exist will be created")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> FilePath { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Line")]
        [Description("Specify the string to be appended to the end of the file")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Line { get; set; }

        #endregion

        #region Output Properties

        /// <summary>
        /// Set to true after the append and to false in the catch block; when Enabled is not Yes
        /// the activity returns without assigning it.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the result status. If the operation succeeded then TRUE, otherwise FALSE.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        #endregion

        #region Inherited Methods

        // Execution
        protected override void Execute(NativeActivityContext context)
        {
            // Get the value of Enabled property
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // File.AppendAllLines opens or creates the file, writes the text followed by a
                // line terminator and closes it again, so each run adds one line. If the existing
                // last line has no terminator, the new text continues on that line.
                try
                {
                    // Get input parameters value here
                    string path = FilePath.Get(context);
                    string line = Line.Get(context);

                    // Append the line
                    File.AppendAllLines(path, new[] { line });

                    // Set the output
                    Output.Set(context, true);

                    // Set result (track output if defined)
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Track the output message
                        TrackData("Output", "true", context);
                    }
                }
                catch (Exception exc)
                {
                    // Set the output
                    Output.Set(context, false);

                    // Builds one readable message from the exception text; when an inner exception
                    // exists, its full string, with type and stack trace, is added on a second
                    // line.
                    string msgError = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    {
                        msgError += "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    }

                    TrackData("", "Error : " + msgError, context);

                    // Rethrowing as a plain Exception carrying the composed text makes the
                    // workflow fault; without StopOnError the error is only tracked.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(msgError);
                    }
                }
            }
        }
        #endregion

        #region Class Helpers
        #endregion
    }
    #endregion
}
