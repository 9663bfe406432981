/*
 * Writes a grid of strings to an .xlsx workbook with ClosedXML. Execute turns InputCollection into
 * a list of string arrays, one per row, then takes one of two paths. When Overwrite matches
 * TrueFalse value 1 and the file already exists, it opens the file and adds the rows either to the
 * named sheet below its last used row or to a new sheet of that name. Otherwise it builds a new
 * workbook holding just that sheet and saves it under FilePath and FileName plus .xlsx. Output is
 * true on success and false on any exception, which is rethrown only when StopOnError asks for it.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using System.IO;
using System.Collections.Generic;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.XML.Designers;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor;


namespace RALVIDOR.Flowster.ActivityLibrary.XML.Activities
{
    [CustomDescriptionAttribute("Create and write to an excel file (.xslx)")]
    [ActivityTreePath(@"Flowster Solutions/Office/Excel")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.add_Dir_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Write Excel File")]
    [Designer(typeof(WriteExcelFileDesigner))]
    public sealed class WriteExcelFile:RALVIDORActivityBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public WriteExcelFile()
        {
            // A new activity starts with Overwrite set to the name of TrueFalse value 0. By
            // default, then, the branch that opens an existing file is not taken and a new
            // workbook is written.
            Overwrite = ((TrueFalse)0).ToString();
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Input Collection")]
        [Description("The collection of collection of strings used as input values")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Collection<Collection<string>>> InputCollection
        {
            get;
            set;
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("File Name")]
        [Description("The name of the file where the values will be written. (Without the .xlsx extension)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> FileName
        {
            get;
            set;
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Worksheet Name")]
        [Description("The name of the worksheet which will be created")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> WorksheetName
        {
            get;
            set;
        }

        [Category("Parameters")]
        [DisplayName("File Path")]
        [Description("Enter the path where the file will be created")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(FolderBrowserEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> FilePath
        {
            get;
            set;
        }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Overwrite")]
        [Description("Indicates that the file will be overridden if exists")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string Overwrite
        {
            get;
            set;
        }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Output status of the operation")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output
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
                    // Each inner collection becomes one array, keeping row order, and inner
                    // collections may differ in length. A null InputCollection throws here and
                    // ends in the catch with Output false.
                    List<string[]> writelist = new List<string[]>();
                    foreach(Collection<string> strCol in InputCollection.Get(context))
                    {
                        writelist.Add(strCol.ToArray());
                    }
                    // The path is resolved to an absolute one, and .xlsx is appended to the file
                    // name everywhere it is used.
                    string path = new DirectoryInfo(FilePath.Get(context)).FullName;
                    string filename = FileName.Get(context);
                    string sheetName = WorksheetName.Get(context);
                    
                    // Both conditions must hold for the existing file to be opened. With Overwrite
                    // at value 1 but no file yet, the else branch creates it.
                    if (Overwrite == ((TrueFalseEditor.TrueFalse)1).ToString() && File.Exists(Path.Combine(path, filename + ".xlsx")))
                    {
                        ClosedXML.Excel.XLWorkbook workBook = new ClosedXML.Excel.XLWorkbook(Path.Combine(path, filename + ".xlsx"));
                        try
                        {
                            ClosedXML.Excel.IXLWorksheet currentSheet = workBook.Worksheet(sheetName);
                            // Appending starts on the row after the last used one. Example: a
                            // sheet with data down to row 10 receives the first array on row 11
                            // and the next on row 12, each starting in column A.
                            int lastRow = currentSheet.LastRowUsed().RowNumber();
                            currentSheet.Cell(lastRow + 1, 1).Value = writelist;
                            // Save writes back to the same file the workbook was opened from.
                            workBook.Save();
                            Output.Set(context, true);
                            if (this.TrackOutputs == ((YesNo)0).ToString())
                            {
                                TrackData("Output", "true", context);
                            }
                        }
                        catch
                        {
                            // Any failure in the append attempt, such as the sheet not existing,
                            // lands here. A sheet with the requested name is added to the opened
                            // workbook and the rows are written from A1. If this also throws, the
                            // outer catch reports the failure.
                            ClosedXML.Excel.IXLWorksheet currentSheet = workBook.Worksheets.Add(sheetName);
                            currentSheet.Cell(1,1).Value = writelist;
                            workBook.Save();
                            Output.Set(context, true);
                            if (this.TrackOutputs == ((YesNo)0).ToString())
                            {
                                TrackData("Output", "true", context);
                            }
                        }
                    }
                    else
                    {
                        // This workbook holds only the new sheet, and SaveAs writes it to the
                        // built file name.
                        ClosedXML.Excel.XLWorkbook workBook = new ClosedXML.Excel.XLWorkbook();
                        ClosedXML.Excel.IXLWorksheet currentSheet = workBook.Worksheets.Add(sheetName);
                        currentSheet.Cell(1,1).Value = writelist;
                        workBook.SaveAs(Path.Combine(path, filename + ".xlsx"));
                        Output.Set(context, true);
                        if (this.TrackOutputs == ((YesNo)0).ToString())
                        {
                            TrackData("Output", "true", context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Output false is set and tracked before the message is built, so it holds
                    // even when the exception is not rethrown.
                    Output.Set(context, false);
                    if (this.TrackOutputs == ((YesNo)0).ToString())
                    {
                        TrackData("Output", "false", context);
                    }
                    string exmessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        exmessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }                    


                    // Tracking gets the message with an "Error : " prefix. The exception thrown
                    // when StopOnError equals YesNo value 0 carries it without the prefix.
                    TrackData("", "Error : " + exmessage, context);
                    if (this.StopOnError == ((YesNo)0).ToString())
                    {
                        throw new Exception(exmessage);
                    }
                }
            }
        }
    }
}
