/*
 * Reports whether a file exists at a given path by setting the boolean Output and tracking a
 * message that names the file. FileInfo.Exists returns false for a directory path and whenever
 * existence cannot be determined, so those cases give false rather than an error. A path that
 * FileInfo rejects, such as an empty string, throws in the constructor and goes to the shared
 * handler. Output then stays unset, and the error is rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.FileOperations.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.ComponentModel;
using System.IO;

namespace RALVIDOR.Flowster.ActivityLibrary.FileOperations.Activities
{
    [ActivityTreePath("Flowster Solutions/File Operations")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.search_16x16.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(fileSearchDesigner))]
    [DisplayName("File Exist")]
    [CustomDescription("Checks if file exists.")]
    public sealed class fileExist : RALVIDORActivityBase
    {
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    FileInfo fi  = new FileInfo(FilePath.Get(context));
                    // Only the file name part of the path appears in the tracked message.
                    if (fi.Exists)
                    {
                        TrackData("", "File "+fi.Name+ " exist!", context);
                        Output.Set(context, true);
                    }
                    else
                    {
                        TrackData("", "File " + fi.Name + " doesn't exist!", context);
                        Output.Set(context, false);
                    }
                  
                }
                catch (Exception ex)
                {
                    string exMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                    {
                        exMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + exMsg, context);

                    // Rethrows a new plain Exception carrying the combined message, without the
                    // caught exception attached.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) { throw new Exception(exMsg); }
                }
            }
        }

        /// <summary>
        /// Full path of the file to check; a path to a folder yields false.
        /// </summary>
        [Browsable(true), Category("Parameters"), Description("Specify the full path (including the filename) of the file."), DisplayName("File")]
        [Editor(typeof(FileBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DefaultValue(""), RequiredArgument, DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        public InArgument<string> FilePath { get; set; }

        [Category("Read-Only Output"), Description("Return true if file exist, else false as boolean."), DisplayName("Output"), ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        public fileExist()
        {
        }
    }
}
