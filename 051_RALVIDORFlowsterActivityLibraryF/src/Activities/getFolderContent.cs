/*
 * Lists the files directly inside a folder and, when the subfolders argument is the string "True",
 * also the files directly inside each of its immediate subdirectories. Results are returned both
 * as one newline-separated string and as a List<string>, in the order that Directory.GetFiles and
 * Directory.GetDirectories return them. Deeper levels are not visited, so a file in Folder\A\B is
 * never listed. A missing or inaccessible folder throws and goes to the shared handler, leaving
 * both outputs unset.
 */
using RALVIDOR.Flowster.ActivityLibrary.FileOperations.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace RALVIDOR.Flowster.ActivityLibrary.FileOperations.Activities
{
    [ActivityTreePath("Flowster Solutions/File Operations")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.search_16x16.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(fileSearchDesigner))]
    [DisplayName("Get Folder Content")]
    [CustomDescription("Return a list of all files in a specific folder and subfolders")]
    public sealed class getFolderContent : RALVIDORActivityBase
    {
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string returnString = "";
                    List<string> returnColl = new List<string>();
                    string sourceFolderPath = Folder.Get(context);
                    // Directory.GetFiles returns paths prefixed with the folder as given, so a
                    // relative folder yields relative paths.
                    string[] files = Directory.GetFiles(sourceFolderPath);
                    returnString = string.Join(Environment.NewLine, files);
                    returnColl.AddRange(files.ToList());
                    // Exact, case-sensitive match: "true" or "Yes" leaves the subfolders out.
                    if (subfolders.Get(context) == "True")
                    {
                        foreach (string directory in Directory.GetDirectories(sourceFolderPath))
                        {
                            string[] files2 = Directory.GetFiles(directory);
                            // Each subfolder's files are appended after a newline. Two root files
                            // and one subfolder file give three lines, and the list gets the same
                            // three entries in the same order.
                            returnString = returnString + Environment.NewLine + string.Join(Environment.NewLine, files2);
                            returnColl.AddRange(files2.ToList());
                        }
                    }

                    // The full listing is tracked only on request, since it can be long.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Content",returnString, context);
                    }

                    // The string and the list are built side by side from the same arrays, so they
                    // always hold the same paths.
                    ListOfFilesString.Set(context, returnString);
                    ListOfFiles.Set(context, returnColl);

                }
                catch (Exception ex)
                {
                    string exMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                    {
                        exMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + exMsg, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) { throw new Exception(exMsg); }
                }
            }
            
        }

        [Browsable(true), Category("Parameters"), Description("Specify the source folder"), DisplayName("Source Folder")]
        [Editor(typeof(FolderBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DefaultValue(""), RequiredArgument, DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        public InArgument<string> Folder { get; set; }


        /// <summary>
        /// Held as text and compared with "True" in Execute; the constructor sets it to "True".
        /// </summary>
        [Browsable(true),
        Category("Parameters"),
        Description("Include Subfolders or not."),
        DisplayName("Subfolders")]
        [Editor(typeof(TrueFalseEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> subfolders { get; set; }


        [Category("Read-Only Output"), Description("Return the list of Files of the folder and subfolders."), DisplayName("List of Files as String"), ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> ListOfFilesString { get; set; }

        [Category("Read-Only Output"), Description("Return the list of Files of the folder and subfolders."), DisplayName("List of Files"), ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<List<string>> ListOfFiles { get; set; }

        public getFolderContent()
        {
            // The implicit conversion from string gives InArgument<string> a constant default, so
            // subfolders are included unless the designer changes it.
            this.subfolders = "True";
        }
    }
}
