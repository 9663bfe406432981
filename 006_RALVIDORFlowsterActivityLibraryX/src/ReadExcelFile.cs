/*
 * Reads one worksheet of an .xlsx workbook with ClosedXML into a grid of strings. Execute builds
 * the file name from FilePath, FileName and a fixed .xlsx extension, then opens the named sheet.
 * It copies every cell inside the rectangle spanned by the first and last used row and column into
 * OutputCollection, one inner collection per row. Output reports success as true or false, and
 * with TrackOutputs on each cell is tracked too. Errors set Output to false and are rethrown only
 * when StopOnError asks for it.
 */
using RALVIDOR.Flowster.ActivityLibrary.XML.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseEditor;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;

namespace RALVIDOR.Flowster.ActivityLibrary.XML.Activities
{
    [CustomDescriptionAttribute("Reads data from an excel file (.xslx) to a collection of collection of strings")]
    [ActivityTreePath(@"Flowster Solutions/Office/Excel")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Read Excel File")]
    [Designer(typeof(ReadExcelFileDesigner))]
    public sealed class ReadExcelFile:RALVIDORActivityBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ReadExcelFile()
        {
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("File Name")]
        [Description("The name of the file from where the values will be read. (Without the .xlsx extension)")]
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
        [Description("The name of the worksheet which will be read")]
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
        [Description("Enter the path of the file")]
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

        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Collection")]
        [Description("A collection of collection of strings containing the found values")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> OutputCollection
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
                    // DirectoryInfo.FullName turns a relative FilePath into an absolute path based
                    // on the process's current directory.
                    string path = new DirectoryInfo(FilePath.Get(context)).FullName;
                    string filename = FileName.Get(context);
                    string sheetName = WorksheetName.Get(context);
                    // The extension is always appended, so FileName must be given without it. For
                    // example, FileName "report" with FilePath "data" opens data/report.xlsx under
                    // the current directory.
                    ClosedXML.Excel.XLWorkbook workBook = new ClosedXML.Excel.XLWorkbook(Path.Combine(path, filename + ".xlsx"));
                    // An unknown sheet name makes this lookup throw, which ends in the catch with
                    // Output false.
                    ClosedXML.Excel.IXLWorksheet worksheet = workBook.Worksheet(sheetName);
                    // The four bounds define the copied rectangle. Example: if only B2 and D4 hold
                    // data, rows 2 to 4 and columns 2 to 4 are read. That gives three rows of
                    // three strings, with empty strings for the blank cells.
                    int firstRow = worksheet.FirstRowUsed().RowNumber();
                    int firstColumn = worksheet.FirstColumnUsed().ColumnNumber();
                    int lastRow = worksheet.LastRowUsed().RowNumber();
                    int lastColumn = worksheet.LastColumnUsed().ColumnNumber();

                    int i = 0;
                    int j = firstColumn;

                    Collection<Collection<string>> outputCollection = new Collection<Collection<string>>();
                    for (i = firstRow; i <= lastRow; i++)
                    {
                        Collection<string> strings = new Collection<string>();
                        for (j = firstColumn; j <= lastColumn; j++)
                        {
                            // GetString returns the cell's value as text, so numbers and dates
                            // come back as strings. Every row has the same number of entries.
                            string Ystring = worksheet.Cell(i,j).GetString();
                            strings.Add(Ystring);
                        }
                        outputCollection.Add(strings);
                    }
                    // Outputs are set only after the whole grid is built, so a failure midway
                    // leaves OutputCollection unset by this run.
                    OutputCollection.Set(context, outputCollection);
                    Output.Set(context, true);
                    if (this.TrackOutputs == ((YesNo)0).ToString())
                    {
                        TrackData("Output", "true", context);
                    }
                    // With tracking on, the row count is tracked first and then every cell
                    // separately. The row number e and position r both count from 1, so the cell
                    // in the second row and third column is tracked as key OutputCollection2 with
                    // a value starting "Value3: ".
                    if (this.TrackOutputs == ((YesNo)0).ToString())
                    {
                        int e = 1;
                        TrackData("OutputCollection", "Count: " + outputCollection.Count.ToString() + " collections", context);
                        foreach (Collection<string> strCol in outputCollection)
                        {
                            int r = 1;
                            foreach (string s in strCol)
                            {
                                TrackData("OutputCollection" + e.ToString(), "Value" + r.ToString() + ": " + s, context);
                                r++;
                            }
                            e++;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Output is set to false before the error is reported, so a workflow that
                    // continues past the error can test it.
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


                    // The tracked entry gets an "Error : " prefix, but the rethrown exception
                    // carries the message without it. The rethrow happens only when StopOnError
                    // equals YesNo value 0.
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
