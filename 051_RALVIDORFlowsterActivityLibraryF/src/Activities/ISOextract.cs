/*
 * Unpacks an archive file into a target folder with SevenZipExtractor's ArchiveFile and reports
 * success through a boolean Output. Output is set to false before any work and switched to true
 * only after Extract returns, so any exception leaves it false. Errors are tracked as text and
 * rethrown only when StopOnError is "Yes". When Enabled is not "Yes", nothing runs and Output is
 * left unset.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.IO;
using SevenZipExtractor;

namespace RALVIDOR.Flowster.ActivityLibrary.FileOperations.Activities
{
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.setting_16x16.png")]
    [System.ComponentModel.DisplayName("ISO Extract")]
    [CustomDescriptionAttribute("Extract ISO File")]
    [ActivityTreePathAttribute("Flowster Solutions/File Operations/ISO")]
    [System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.FileOperations.Designers.folderSearchDesigner))]
    [ShowInToolbox(true)]

    public sealed class ISOextract : RALVIDORActivityBase
    {
        public ISOextract()
        {
            
        }

        #region Properties

        /// <summary>
        /// Path of the file to open; it goes straight to ArchiveFile with no check of its extension
        /// or existence.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        [RequiredArgument]
        [System.ComponentModel.Category("Parameters")]
        [System.ComponentModel.DisplayName("ISO File")]
        [System.ComponentModel.Description("Specify iso file whcih should be extracted.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.FileBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> Source { get; set; }

        /// <summary>
        /// Folder that receives the extracted entries, passed unchanged to Extract.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        [RequiredArgument]
        [System.ComponentModel.Category("Parameters")]
        [System.ComponentModel.DisplayName("Targetfolder")]
        [System.ComponentModel.Description("Specify the path where the isocontent have to be extracted.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.FolderBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> Target { get; set; }


        /// <summary>
        /// Function output
        /// </summary>
        [System.ComponentModel.Category("Read-Only Output")]
        [System.ComponentModel.DisplayName("Output")]
        [System.ComponentModel.Description("Return true if file exist, else false as boolean.")]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        
        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    string source = Source.Get(context);
                    string target = Target.Get(context);
                    

                    // Set first, so a failure while opening or extracting leaves a definite false
                    // rather than an unset output.
                    Output.Set(context, false);

                    // The using block disposes the archive once extraction finishes or throws.
                    using (ArchiveFile archiveFile = new ArchiveFile(source))
                    {   
                        archiveFile.Extract(target);
                        // Reached only after Extract returns without an exception.
                        Output.Set(context, true);
                    }
                    // Tracked after the archive is disposed. If disposal throws, this message is
                    // skipped even though Output is already true.
                    this.TrackData("Successfully", "The ISO file was extracted successfully.", context);
                    
                }
                catch (System.Exception ex)
                {
                    // The inner exception's full text is appended only when one is present and its
                    // text is non-empty.
                    string sError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        sError += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    this.TrackData("", "Error : " + sError, context);
                    // Unless StopOnError is "Yes", the workflow continues with Output false.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString()) throw new System.Exception(sError);
                }
            }
        }



    }
}
