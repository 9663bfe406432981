/*
 * Reads the entire content of a file given by jsonFile and outputs it unchanged as a string in
 * JSONOutput, with optional tracking. The content is not parsed, so any text passes through, valid
 * JSON or not. Errors such as a missing file are tracked, and they are rethrown only when
 * StopOnError is Yes.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.JSON.Designers;
using System;
using System.Activities;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using YesNo = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo;

namespace RALVIDOR.Flowster.ActivityLibrary.JSON.Activities
{
    /// <summary>
    /// This class retrieves a JSON file from a given path on disk
    /// </summary>
    [CustomDescription("Imports data from a given json file")]
    [ActivityTreePath("Flowster Solutions/JSON")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.previous_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("ImportJSON")]
    [Designer(typeof(ImportJSONDesigner))]
    public sealed class ImportJSON : RALVIDORActivityBase
    {

        #region Parameters/ Dependency Properties
        /// <summary>
        /// Specifies the full path (including the filename) of the json file
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("JSON File")]
        [System.ComponentModel.Description("Specifies the full path (including the filename) of the json file")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> jsonFile
        {
            get;
            set;
        }
        #endregion

        #region Required Output
        /// <summary>
        /// Outputs the content of the json file
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [System.ComponentModel.Description("Outputs a JSON string")]
        [Bindable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> JSONOutput
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// Does nothing unless Enabled is "Yes".
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    // The using block disposes the reader, and the file handle with it, even when
                    // reading fails.
                    using (StreamReader sr = new StreamReader(this.jsonFile.Get(context)))
                    {
                        // The whole file is read into memory as one string, with the encoding
                        // detected by StreamReader from any byte-order mark.
                        string text_file = sr.ReadToEnd();
                        this.JSONOutput.Set(context, text_file);
                        // Tracking happens inside the using block, so the file is still open while
                        // the text is recorded.
                        if (this.TrackOutputs == YesNo.Yes.ToString())
                        {
                            this.TrackData("Output", text_file, context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The message carries the exception text and, when present, the full text of
                    // the inner exception.
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    this.TrackData("", msg, context);
                    // When StopOnError is not Yes, a failed read only tracks the error and
                    // JSONOutput stays unset.
                    if (this.StopOnError == YesNo.Yes.ToString())
                    {
                        throw new Exception(msg);
                    }
                }
            }
        }
    }
}
