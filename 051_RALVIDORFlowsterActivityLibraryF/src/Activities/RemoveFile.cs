/*
 * Deletes the file at FilePath and reports success as a Boolean. When Enabled is "Yes", Output
 * becomes true after File.Delete returns and false if it throws. In both cases the value is
 * tracked when TrackOutputs is "Yes". A failure also produces a tracked error message, which is
 * rethrown only when StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms.Design;
using RALVIDOR.Flowster.ActivityLibrary.FileOperations.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.FileOperations.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [DisplayName("Remove File")]
    [CustomDescription("Removes a file")]

    //set the path of activity in the general activity tool box
    [ActivityTreePath("Flowster Solutions/File Operations")]

    //set the designer of the activity
    [Designer(typeof(removeFileDesigner))]

    //set this property to true if you want the activity to appear in Flowster Studio Tool Box
    [ShowInToolbox(true)]
    public sealed class removeFile : RALVIDORActivityBase
    {
        private string[] sBooleanString = new string[] { "false", "true" };
        public removeFile()
        {
        }
        #region ActivityProperties

        #region Parameters
        /// <summary>
        /// Full path of the file to delete. A file that does not exist is not a failure, because
        /// File.Delete returns without error in that case. A missing directory, a read-only file or
        /// a file locked by another process does throw, and Output then becomes false.
        /// </summary>
        [DefaultValue("")]

        [RequiredArgument]

        [Category("Parameters")]

        [DisplayName("File name")]

        [Description("Enter file full path")]

        [Browsable(true)]

        [Editor(typeof(FileBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]

        [ShowDropDown(true)]
        public InArgument<string> FilePath
        {
            get;
            set;
        }
        #endregion

        #region ReadOnly
        /// <summary>
        /// The display name says string, but the value is a bool, so TrackData receives it as
        /// "True" or "False".
        /// </summary>
        [Category("Read-Only Output")]

        [DisplayName("ExecutionResultString")]

        [Description("Outputs the result of execution: True if the execution was succesfull or False otherwise")]

        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }
        #endregion

        #endregion

        #region Activity_Methods

        protected override void Execute(NativeActivityContext context)
        {

            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    File.Delete(FilePath.Get(context));
                    Output.Set(context, true);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("ExecutionResultString", Output.Get(context).ToString(), context);
                    }

                }
                catch (Exception ex)
                {
                    // Output is set to false before the error message is built, so a workflow that
                    // continues because StopOnError is not "Yes" can branch on it.
                    Output.Set(context, false);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("ExecutionResultString", Output.Get(context).ToString(), context);
                    }
                    // Adds the inner exception's full text, when there is one, to ex.Message to
                    // form the tracked and thrown message.
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if ((null != ex.InnerException) && (ex.InnerException.ToString().Length > 0))
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + errorMessage, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }

            }

        }

        #endregion
    }
}
